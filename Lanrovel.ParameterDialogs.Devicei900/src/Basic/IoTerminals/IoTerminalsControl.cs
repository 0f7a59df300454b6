/*
 * Drives the I/O terminals parameter page for one device. Initialize reads the connection state
 * and the input connections, OnShow and OnHide pass visibility on to the embedded visualization
 * controls, and the parameter-value callbacks swap diagram images and enable or disable controls
 * as monitored values are verified. Initialize must run first: it creates connectionHelper, which
 * OnShow uses, and it sets the Tag strings and connection lists that the link and button handlers
 * read later. The extended I/O panel's visibility, fixed in Initialize, decides whether the second
 * visualization control is initialized, shown and hidden. One flag, offlineToolTipShow, is shared
 * by all five panels' mouse handlers, so a shown offline tip blocks new ones until a MouseLeave
 * resets it.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.IoTerminals
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using Lanrovel.Engineering;
	using Lanrovel.Gui.ParameterDialogs;
	using Lanrovel.Gui.ParameterToolbox;
	using Lanrovel.Services.Parameter;
	using Lanrovel.Services.ConnectionManager;
	using Lanrovel.Model.ConnectionManager;
	using Lanrovel.Model.Device;
	using Lanrovel.Model.Parameter;
	using Lanrovel.GuiToolbox;
	using Unity;
	using Lanrovel.ParameterDialogs.Devicei900.Common;

	public partial class IoTerminalsControl : ParameterDialogBase
	{
		/// <summary>
		/// Created in Initialize from the device. OnShow uses it through
		/// SetDebounceTimeAndParameterControlVisibility, so calling OnShow before Initialize would
		/// hit a null reference.
		/// </summary>
		ConnectionHelper connectionHelper;

		/// <summary>
		/// Connection lists for the five connection buttons. Each is assigned in Initialize only
		/// when its button is made visible, and otherwise keeps its earlier value (null on first
		/// use). The click handlers pass it unchanged to ConnectionListForm.
		/// </summary>
		IList<string> connectionListDI1;
		IList<string> connectionListDI2;
		IList<string> connectionListDI3;
		IList<string> connectionListDI4;
		IList<string> connectionListAin1;

		/// <summary>
		/// Static, so the cached manager is shared by every instance of this control.
		/// </summary>
		private static IIndexParameterManager indexParameterManager;

		/// <summary>
		/// Unity's Dependency attribute marks this property for injection. The getter also works on
		/// its own when nothing has been injected.
		/// </summary>
		[Dependency]
		private static IIndexParameterManager IndexParameterManager
		{
			// Resolved lazily: the first read fetches the service from SystemManager and stores it
			// in the static field, and later reads reuse that field.
			get { return indexParameterManager ?? (indexParameterManager = SystemManager.GetService<IIndexParameterManager>()); }
		}


		public IoTerminalsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// base.Initialize runs first so the base state exists before this setup. The extended
		/// panel's visibility is decided before the online/offline branch, because that branch
		/// reads it.
		/// </summary>
		public override void Initialize(IDevice device, IParameterDialogDescription description, IParameterDialogContainer container)
		{
			base.Initialize(device, description, container);

			this.devicei900VisualizationControl1.Initialize(device);

			// Motor Brake
			this.linkLabelMotorBrake.Text = Defines.GetDisplayName("PdIdMotorBrake");
			// The Tag holds the navigation key. linkLabelMotorBrake_LinkClicked and
			// parameterControl_LinkClicked both pass it to NavigateTo, so the label and the
			// parameter control lead to the same page.
			this.linkLabelMotorBrake.Tag = "PdIdMotorBrake";
			this.parameterControl0x2634Sub2.Tag = "PdIdMotorBrake";

			// Tagged like the motor brake control, so the shared parameterControl_LinkClicked
			// handler can navigate from this control as well.
			this.parameterControl0x5020Sub30.Tag = Defines.PdIdTechnologyApplication(device);

			// show the extended I/O section only if the device provides its index parameter
			IIndexParameter exist2245M = IndexParameterManager.GetIndexParameter(device, 22546, 1);
			// When the lookup returns null, the whole extended panel is hidden. The later Visible
			// checks then skip its tool tips, its enabling and the second visualization control.
			this.expandablePanel_IO_Ext.Visible = exist2245M != null;

			// 0x263B, 0x263C, 0x263D:
			// only if offline
			if (SystemManager.GetService<Lanrovel.Services.ConnectionManager.IConnectionManager>().GetConnectionState(device)
				!= ConnectionState.Online)
			{
				// tool tips
				this.toolTipOffline.SetToolTip(this.panel0x263BSub1, Resource.OnlineOnly);
				this.toolTipOffline.SetToolTip(this.panel0x263CSub1, Resource.OnlineOnly);
				this.toolTipOffline.SetToolTip(this.panel0x263DSub1, Resource.OnlineOnly);

				// Parameter controls disable
				this.parameterControl0x263BSub1.Enabled = false;
				// These controls stay disabled while the device is not online. The panels wired to
				// the mouse handlers carry the OnlineOnly tool tips that go with them.
				this.parameterControl0x263CSub1.Enabled = false;
				this.parameterControl0x263DSub1.Enabled = false;

				// Any connection state other than Online lands in this branch. The extended panels
				// get the same treatment only when the panel was made visible above.
				if(this.expandablePanel_IO_Ext.Visible)
				{
					this.toolTipOffline.SetToolTip(this.panel0x263BSub1_IO_Ext, Resource.OnlineOnly);
					this.toolTipOffline.SetToolTip(this.panel0x263CSub1_IO_Ext, Resource.OnlineOnly);

					this.parameterControl0x263BSub1_IO_Ext.Enabled = false;
					this.parameterControl0x263CSub1_IO_Ext.Enabled = false;
				}

			}
			// only if online
			else
			{
				// clear all tooltips
				this.toolTipOffline.RemoveAll();

				// Parameter controls enable
				this.parameterControl0x263BSub1.Enabled = true;
				// Both branches set Enabled explicitly. The result therefore depends only on the
				// connection state at this call, not on what an earlier call left behind.
				this.parameterControl0x263CSub1.Enabled = true;
				this.parameterControl0x263DSub1.Enabled = true;

				if (this.expandablePanel_IO_Ext.Visible)
				{
					this.parameterControl0x263BSub1_IO_Ext.Enabled = true;
					this.parameterControl0x263CSub1_IO_Ext.Enabled = true;
				}
			}

			// Init connection-helper
			this.connectionHelper = new ConnectionHelper(device);

			// Connection DI1
			ConnectionResult resultDI1 = this.connectionHelper.GetConnection(DigitalIn.DigIn1);
			// The label text comes from the helper whether or not there are connections; only the
			// button's visibility depends on ShowDialog.
			this.parameterDialogLabelDI1.Text = resultDI1.Text;

			// show the corresponding connection-button only if there is at least one connection
			if (resultDI1.ShowDialog)
			{
				// save the connections from resultDI1 struct
				this.connectionListDI1 = this.connectionHelper.GetConnection(DigitalIn.DigIn1).Connections;
				// The list is read from a second GetConnection call for the same input, not from
				// resultDI1. DI2 to DI4 and the analog input repeat this pattern with their own
				// fields and buttons.
				this.buttonDI1.Visible = true;
			}
			else
			{
				// The list field is not assigned in this case. Hiding the button keeps its click
				// handler from opening the form with that field.
				this.buttonDI1.Visible = false;
			}

			// Connection DI2
			ConnectionResult resultDI2 = this.connectionHelper.GetConnection(DigitalIn.DigIn2);
			this.parameterDialogLabelDI2.Text = resultDI2.Text;

			// show the corresponding connection-button only if there is at least one connection
			if (resultDI2.ShowDialog)
			{
				// save the connections from resultDI2 struct
				this.connectionListDI2 = this.connectionHelper.GetConnection(DigitalIn.DigIn2).Connections;
				this.buttonDI2.Visible = true;
			}
			else
			{
				this.buttonDI2.Visible = false;
			}

			// Connection DI3
			ConnectionResult resultDI3 = this.connectionHelper.GetConnection(DigitalIn.DigIn3);
			this.parameterDialogLabelDI3.Text = resultDI3.Text;

			// show the corresponding connection-button only if there is at least one connection
			if (resultDI3.ShowDialog)
			{
				// save the connections from resultDI3 struct
				this.connectionListDI3 = this.connectionHelper.GetConnection(DigitalIn.DigIn3).Connections;
				this.buttonDI3.Visible = true;
			}
			else
			{
				this.buttonDI3.Visible = false;
			}

			// Connection DI4
			ConnectionResult resultDI4 = this.connectionHelper.GetConnection(DigitalIn.DigIn4);
			this.parameterDialogLabelDI4.Text = resultDI4.Text;

			// show the corresponding connection-button only if there is at least one connection
			if (resultDI4.ShowDialog)
			{
				// save the connections from resultDI4 struct
				this.connectionListDI4 = this.connectionHelper.GetConnection(DigitalIn.DigIn4).Connections;
				this.buttonDI4.Visible = true;
			}
			else
			{
				this.buttonDI4.Visible = false;
			}

			// Connection AI1
			ConnectionResult resultAIN = this.connectionHelper.GetConnection(AnalogIn.AIn);
			this.parameterDialogLabelAI1.Text = resultAIN.Text;

			// show the corresponding connection-button only if there is at least one connection
			if (resultAIN.ShowDialog)
			{
				// save the connections from resultAIN struct
				this.connectionListAin1 = this.connectionHelper.GetConnection(AnalogIn.AIn).Connections;
				this.buttonAin1.Visible = true;
			}
			else
			{
				this.buttonAin1.Visible = false;
			}

			if(this.expandablePanel_IO_Ext.Visible)
			{
				// Initialized only when the extended panel is visible. OnShow and OnHide keep to
				// the same condition before calling into this control.
				this.devicei900VisualizationControl2.Initialize(device);
			}
		}

		/// <summary>
		/// Debounce visibility is recomputed from connectionHelper on every show, so it reflects
		/// the helper's answer at show time. base.OnShow runs last, after this control's own
		/// updates.
		/// </summary>
		public override void OnShow()
		{
			// Visualization Control
			this.devicei900VisualizationControl1.OnShow();

			// Set Debounce-Time-Visibility
			this.SetDebounceTimeAndParameterControlVisibility(1, this.parameterControl_2633_001, this.pbDi1DebounceTime);
			this.SetDebounceTimeAndParameterControlVisibility(2, this.parameterControl_2633_002, this.pbDi2DebounceTime);
			this.SetDebounceTimeAndParameterControlVisibility(3, this.parameterControl_2633_003, this.pbDi3DebounceTime);
			this.SetDebounceTimeAndParameterControlVisibility(4, this.parameterControl_2633_004, this.pbDi4DebounceTime);

			if(this.expandablePanel_IO_Ext.Visible)
				this.devicei900VisualizationControl2.OnShow();

			// call base
			base.OnShow();
		}

		public override void OnHide()
		{
			// Mirrors OnShow: the second visualization control is hidden only under the same
			// Visible condition, and base.OnHide runs after both controls.
			this.devicei900VisualizationControl1.OnHide();

			if(this.expandablePanel_IO_Ext.Visible)
				this.devicei900VisualizationControl2.OnHide();

			base.OnHide();
		}

		/// <summary>
		/// Sets the Debounce-Time-Visibility and Image
		/// </summary>
		/// <param name="x">number of Connection, 1 to 4</param>
		/// <param name="control">ParameterControl Object</param>
		/// <param name="pb">PictureBox Object</param>
		private void SetDebounceTimeAndParameterControlVisibility(int x, ParameterControl control, PictureBox pb)
		{
			// Example: x = 2 asks Di_Drain(2). True shows parameterControl_2633_002 and puts the
			// debounce image in pbDi2DebounceTime; false hides the control and shows the
			// no-function image instead.
			if (this.connectionHelper.Di_Drain(x))
			{
				pb.Image = Resource.fb_debounce_time_70x40;
				control.Visible = true;
			}
			else
			{
				pb.Image = Resource.fb_no_function_70x40;
				control.Visible = false;
			}
		}

		/// <summary>
		/// Raised for parameter I263B:1, as wired in InitializeComponent. A missing event, result
		/// or value, an error, or an unverified value returns early and leaves images and toggles
		/// as they are.
		/// </summary>
		private void parameterValueComponent0x263BSub1Sub3_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
				return;
			if (e.ParameterResult.HasError)
				return;
			if (!e.ParameterResult.ParameterValue.IsVerified)
				return;

			// 0 selects the no-force images and disables the DI toggles 2 to 10. Any other value,
			// such as 1, selects the force images and enables them. The extended toggles are set
			// even when the extended panel is hidden. Convert.ToInt32 throws if the value cannot
			// be converted.
			if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 0)
			{
				this.pictureBox7.Image = Resource.IO_configuration_DI___no_force_50x225_1;
				this.toggleTrueFalseParameterControl0x263BSub2.Enabled = false; // 'DIx' = 2
				this.toggleTrueFalseParameterControl0x263BSub3.Enabled = false; // 'DIx' = 3
				this.toggleTrueFalseParameterControl0x263BSub4.Enabled = false; // 'DIx' = 4
				this.toggleTrueFalseParameterControl0x263BSub5.Enabled = false; // 'DIx' = 5

				this.pictureBoxDI_IO_Ext.Image = Resource.IO_ext__configuration_DI___no_force_50x275;
				this.toggleTrueFalseParameterControl0x263BSub6.Enabled = false; // 'DIx' = 6
				this.toggleTrueFalseParameterControl0x263BSub7.Enabled = false; // 'DIx' = 7
				this.toggleTrueFalseParameterControl0x263BSub8.Enabled = false; // 'DIx' = 8
				this.toggleTrueFalseParameterControl0x263BSub9.Enabled = false; // 'DIx' = 9
				this.toggleTrueFalseParameterControl0x263BSub10.Enabled = false; // 'DIx' = 10
			}
			else
			{
				this.pictureBox7.Image = Resource.IO_configuration_DI___force_50x225_1; ;
				this.toggleTrueFalseParameterControl0x263BSub2.Enabled = true; // 'DIx' = 2
				this.toggleTrueFalseParameterControl0x263BSub3.Enabled = true; // 'DIx' = 3
				this.toggleTrueFalseParameterControl0x263BSub4.Enabled = true; // 'DIx' = 4
				this.toggleTrueFalseParameterControl0x263BSub5.Enabled = true; // 'DIx' = 5

				this.pictureBoxDI_IO_Ext.Image = Resource.IO_ext__configuration_DI___force_50x275;
				this.toggleTrueFalseParameterControl0x263BSub6.Enabled = true; // 'DIx' = 6
				this.toggleTrueFalseParameterControl0x263BSub7.Enabled = true; // 'DIx' = 7
				this.toggleTrueFalseParameterControl0x263BSub8.Enabled = true; // 'DIx' = 8
				this.toggleTrueFalseParameterControl0x263BSub9.Enabled = true; // 'DIx' = 9
				this.toggleTrueFalseParameterControl0x263BSub10.Enabled = true; // 'DIx' = 10
			}
		}

		/// <summary>
		/// Raised for I263D:1, with the same early returns as the I263B:1 handler.
		/// </summary>
		private void parameterValueComponent0x263DSub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
				return;
			if (e.ParameterResult.HasError)
				return;
			if (!e.ParameterResult.ParameterValue.IsVerified)
				return;

			// 0 makes parameterControl0x263DSub2 read-only and shows the no-force image; any
			// nonzero value allows editing and shows the force image.
			if (Convert.ToInt32(e.ParameterResult.ParameterValue.Value) == 0)
			{
				this.pictureBox9.Image = Resource.IO_configuration_AI___no_force_75x100;
				this.parameterControl0x263DSub2.AllowEdit = false;
			}
			else
			{
				this.pictureBox9.Image = Resource.IO_configuration_AI___force_75x100;
				this.parameterControl0x263DSub2.AllowEdit = true;
			}
		}

		/// <summary>
		/// Raised for I2636:1, with the same early returns. It picks the analog input diagram
		/// images from the value.
		/// </summary>
		private void parameterValueComponent0x2636Sub1_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
				return;
			if (e.ParameterResult.HasError)
				return;
			if (!e.ParameterResult.ParameterValue.IsVerified)
				return;

			// Cases 0 and 3 use the voltage conversion image, and cases 4 and 5 use the current
			// one. Cases 0, 4 and 5 share the 0–100 scale image, while case 3 uses its own. Any
			// other value, for example 1, hides both diagrams and shows the generic conversion
			// image.
			switch (Convert.ToInt32(e.ParameterResult.ParameterValue.Value))
			{

				case 0: // '0...10V' = 0
					this.pictureBox6.Image = Resource.Configuration_0_AIx_0__10V_200x200;
					this.pictureBox6.Visible = true;
					this.pictureBox10.Image = Resource.Configuration_0_100__200x200;
					this.pictureBox10.Visible = true;
					this.pictureBox4.Image = Resource.Convert_V_to___70x40;
					break;

				case 3: // '-10...10V' = 3
					this.pictureBox6.Image = Resource.Configuration_3_AIx__10__10V_200x200;
					this.pictureBox6.Visible = true;
					this.pictureBox10.Image = Resource.Configuration__100_100__200x200;
					this.pictureBox10.Visible = true;
					this.pictureBox4.Image = Resource.Convert_V_to___70x40;
					break;

				case 4:
					this.pictureBox6.Image = Resource.Configuration_4_AIx_4__20mA_200x200;
					this.pictureBox6.Visible = true;
					this.pictureBox10.Image = Resource.Configuration_0_100__200x200;
					this.pictureBox10.Visible = true;
					this.pictureBox4.Image = Resource.Convert_A_to___70x40;
					break;

				case 5:
					this.pictureBox6.Image = Resource.Configuration_5_AIx_0__20mA_200x200;
					this.pictureBox6.Visible = true;
					this.pictureBox10.Image = Resource.Configuration_0_100__200x200;
					this.pictureBox10.Visible = true;
					this.pictureBox4.Image = Resource.Convert_A_to___70x40;
					break;

				default:
					this.pictureBox6.Visible = false;
					this.pictureBox10.Visible = false;
					this.pictureBox4.Image = Resource.Convert_to___70x40;
					break;
			}
		}

		/// <summary>
		/// Raised for I263C:1, with the same early returns as the other value handlers.
		/// </summary>
		private void parameterValueComponent0x263CSub1_ParameterResultNotified(object sender, Lanrovel.Model.Parameter.ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
				return;
			if (e.ParameterResult.HasError)
				return;
			if (!e.ParameterResult.ParameterValue.IsVerified)
				return;

			// 0 disables the DO toggles 2 to 7 and shows the no-force images for both the base and
			// the extended outputs. Any other value enables them and shows the force images.
			if ((Convert.ToInt32(e.ParameterResult.ParameterValue.Value)) == 0)
			{
				this.pictureBox8.Image = Resource.IO_configuration_DO___no_force_50x75_1;
				this.toggleTrueFalseParameterControl0x263CSub2.Enabled = false; // 'DOx' = 2

				this.pictureBoxDO_IO_Ext.Image = Resource.IO_ext__configuration_DO___no_force_50x275; ;
				this.toggleTrueFalseParameterControl0x263CSub3.Enabled = false; // 'DOx' = 3
				this.toggleTrueFalseParameterControl0x263CSub4.Enabled = false; // 'DOx' = 4
				this.toggleTrueFalseParameterControl0x263CSub5.Enabled = false; // 'DOx' = 5
				this.toggleTrueFalseParameterControl0x263CSub6.Enabled = false; // 'DOx' = 6
				this.toggleTrueFalseParameterControl0x263CSub7.Enabled = false; // 'DOx' = 7
			}
			else
			{
				this.pictureBox8.Image = Resource.IO_configuration_DO___force_50x75_1;
				this.toggleTrueFalseParameterControl0x263CSub2.Enabled = true; // 'DOx' = 2

				this.pictureBoxDO_IO_Ext.Image = Resource.IO_ext__configuration_DO___force_50x275; ;
				this.toggleTrueFalseParameterControl0x263CSub3.Enabled = true; // 'DOx' = 3
				this.toggleTrueFalseParameterControl0x263CSub4.Enabled = true; // 'DOx' = 4
				this.toggleTrueFalseParameterControl0x263CSub5.Enabled = true; // 'DOx' = 5
				this.toggleTrueFalseParameterControl0x263CSub6.Enabled = true; // 'DOx' = 6
				this.toggleTrueFalseParameterControl0x263CSub7.Enabled = true; // 'DOx' = 7
			}
		}

		private void buttonDI1_Click(object sender, EventArgs e)
		{
			// Opens the list saved in Initialize as a modal dialog owned by this control.
			// Initialize makes the button visible only when it also assigns that list; the other
			// four buttons work the same way.
			ConnectionListForm form = new ConnectionListForm(this.connectionListDI1);
			form.ShowDialog(this);
		}

		private void buttonDI2_Click(object sender, EventArgs e)
		{
			ConnectionListForm form = new ConnectionListForm(this.connectionListDI2);
			form.ShowDialog(this);
		}

		private void buttonDI3_Click(object sender, EventArgs e)
		{
			ConnectionListForm form = new ConnectionListForm(this.connectionListDI3);
			form.ShowDialog(this);
		}

		private void buttonDI4_Click(object sender, EventArgs e)
		{
			ConnectionListForm form = new ConnectionListForm(this.connectionListDI4);
			form.ShowDialog(this);
		}

		private void buttonAin1_Click(object sender, EventArgs e)
		{
			ConnectionListForm form = new ConnectionListForm(this.connectionListAin1);
			form.ShowDialog(this);
		}

		// true while the tool tip for the offline mode is shown
		private bool offlineToolTipShow = false;

		/// <summary>
		/// Shows the tip once per hover: after it appears, the shared flag ignores further moves
		/// until a MouseLeave resets it. The child is looked up in this control at e.Location, and
		/// with no child nothing is shown. The position adds the panel's location, the mouse
		/// position and 10 pixels, e.g. a panel at (200, 50) and the mouse at (5, 8) give (215,
		/// 68).
		/// </summary>
		private void Panel0x263BSub1_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.offlineToolTipShow)
				return;

			Control childAtPoint = this.GetChildAtPoint(e.Location);

			if (childAtPoint != null)
			{
				this.toolTipOffline.ShowAlways = true;
				this.toolTipOffline.Show("Online only", childAtPoint, panel0x263BSub1.Location.X + e.Location.X + 10, panel0x263BSub1.Location.Y + e.Location.Y + 10);
				this.offlineToolTipShow = true;
			}
		}

		private void Panel0x263BSub1_MouseLeave(object sender, EventArgs e)
		{
			// Clears the shared flag, so the next MouseMove over any of the panels can show the
			// tip again.
			if (this.offlineToolTipShow)
			{
				this.toolTipOffline.Hide(this.panel0x263BSub1);
				this.offlineToolTipShow = false;
			}
		}

		/// <summary>
		/// Same as Panel0x263BSub1_MouseMove, offset by panel0x263CSub1's location.
		/// </summary>
		private void Panel0x263CSub1_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.offlineToolTipShow)
				return;

			Control childAtPoint = this.GetChildAtPoint(e.Location);

			if (childAtPoint != null)
			{
				this.toolTipOffline.ShowAlways = true;
				this.toolTipOffline.Show("Online only", childAtPoint, panel0x263CSub1.Location.X + e.Location.X + 10, panel0x263CSub1.Location.Y + e.Location.Y + 10);
				this.offlineToolTipShow = true;
			}
		}

		private void Panel0x263CSub1_MouseLeave(object sender, EventArgs e)
		{
			if (this.offlineToolTipShow)
			{
				this.toolTipOffline.Hide(this.panel0x263CSub1);
				this.offlineToolTipShow = false;
			}
		}

		/// <summary>
		/// Same as Panel0x263BSub1_MouseMove, offset by panel0x263DSub1's location.
		/// </summary>
		private void Panel0x263DSub1_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.offlineToolTipShow)
				return;

			Control childAtPoint = this.GetChildAtPoint(e.Location);

			if (childAtPoint != null)
			{
				this.toolTipOffline.ShowAlways = true;
				this.toolTipOffline.Show("Online only", childAtPoint, panel0x263DSub1.Location.X + e.Location.X + 10, panel0x263DSub1.Location.Y + e.Location.Y + 10);
				this.offlineToolTipShow = true;
			}
		}

		private void Panel0x263DSub1_MouseLeave(object sender, EventArgs e)
		{
			if (this.offlineToolTipShow)
			{
				this.toolTipOffline.Hide(this.panel0x263DSub1);
				this.offlineToolTipShow = false;
			}
		}

		/// <summary>
		/// The navigation key comes from the Tag set in Initialize. A sender that is not a
		/// LinkLabel, or that has no Tag, is ignored.
		/// </summary>
		private void linkLabelMotorBrake_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// check sender
			if (sender == null)
				return;

			LinkLabel linkLabel = sender as LinkLabel;

			if (linkLabel == null)
				return;

			if (linkLabel.Tag == null)
				return;

			// tell the container to select the corresponding navigation item
			this.ParameterDialogContainer.NavigateTo(linkLabel.Tag.ToString());
		}

		/// <summary>
		/// What should happen, when a new value is verified for "MotorBrake(0x2634 Sub2)". 
		/// 115 means:  Activate R3B for motor brake 
		/// Any other value:  Deactivate R3B for motor brake 
		/// </summary>
		private void parameterValueComponent0x2634Sub2_ParameterResultNotified(object sender, ParameterResultEventArgs e)
		{
			if (e == null || e.ParameterResult == null || e.ParameterResult.ParameterValue == null || e.ParameterResult.ParameterValue.Value == null)
			{
				return;
			}

			// Fault or Paraemter still not verified
			if (e.ParameterResult.HasError || !e.ParameterResult.ParameterValue.IsVerified)
				return;

			// Convert.ToUInt32 throws for negative or non-numeric values. After each verified
			// value, exactly one of the two switch pictures is visible.
			if (Convert.ToUInt32(e.ParameterResult.ParameterValue.Value) == 115)
			{
				this.pictureBoxSignalFlowSwitchR3B.Visible = true;
				this.pictureBoxSignalFlowSwitchR3A.Visible = false;
			}
			// any other parameter value
			else
			{
				this.pictureBoxSignalFlowSwitchR3A.Visible = true;
				this.pictureBoxSignalFlowSwitchR3B.Visible = false;
			}
		}

		/// <summary>
		/// Shared by parameterControl0x2634Sub2 and parameterControl0x5020Sub30, as wired in
		/// InitializeComponent. Each navigates to its own Tag, set in Initialize; an untagged
		/// control does nothing.
		/// </summary>
		private void parameterControl_LinkClicked(object sender, EventArgs e)
		{
			// check the state of the sender
			if (sender == null)
				return;

			ParameterControl linkControl = sender as ParameterControl;

			// check control
			if (linkControl == null)
				return;

			// check tag
			if (linkControl.Tag == null)
				return;

			// navigate
			this.ParameterDialogContainer.NavigateTo(linkControl.Tag.ToString());
		}

		#region Tooltips IO_EXT
		/// <summary>
		/// Resets the same flag as the base panels, so a tip shown over any panel blocks the others
		/// until one of them receives a MouseLeave.
		/// </summary>
		private void Panel0x263BSub1_IO_Ext_MouseLeave(object sender, EventArgs e)
		{
			if (this.offlineToolTipShow)
			{
				this.toolTipOffline.Hide(this.panel0x263BSub1_IO_Ext);
				this.offlineToolTipShow = false;
			}
		}

		/// <summary>
		/// Unlike the base panels, the tip is always shown on expandablePanel_IO_Ext rather than on
		/// a looked-up child. The extended panels are its children, so their Location is in its
		/// coordinates, which is the space the offset is added in.
		/// </summary>
		private void Panel0x263BSub1_IO_Ext_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.offlineToolTipShow)
				return;

			Control childAtPoint = this.expandablePanel_IO_Ext;

			if (childAtPoint != null)
			{
				this.toolTipOffline.ShowAlways = true;
				this.toolTipOffline.Show("Online only", childAtPoint, this.panel0x263BSub1_IO_Ext.Location.X + e.Location.X + 10, this.panel0x263BSub1_IO_Ext.Location.Y + e.Location.Y + 10);
				this.offlineToolTipShow = true;
			}
		}

		private void Panel0x263CSub1_IO_Ext_MouseLeave(object sender, EventArgs e)
		{
			if (this.offlineToolTipShow)
			{
				this.toolTipOffline.Hide(this.panel0x263CSub1_IO_Ext);
				this.offlineToolTipShow = false;
			}
		}

		/// <summary>
		/// Same as Panel0x263BSub1_IO_Ext_MouseMove, offset by panel0x263CSub1_IO_Ext's location.
		/// </summary>
		private void Panel0x263CSub1_IO_Ext_MouseMove(object sender, MouseEventArgs e)
		{
			if (this.offlineToolTipShow)
				return;

			Control childAtPoint = this.expandablePanel_IO_Ext;

			if (childAtPoint != null)
			{
				this.toolTipOffline.ShowAlways = true;
				this.toolTipOffline.Show("Online only", childAtPoint, this.panel0x263CSub1_IO_Ext.Location.X + e.Location.X + 10, this.panel0x263CSub1_IO_Ext.Location.Y + e.Location.Y + 10);
				this.offlineToolTipShow = true;
			}
		}
		#endregion
	}
}
