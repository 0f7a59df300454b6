/*
 * Shows two expandable panels of parameter controls, each panel bound to its own parameter
 * monitor, and keeps each monitor running only while its panel is expanded. Initialize binds both
 * monitors to the handler's device and hides label3 when index parameter 31 is missing for the
 * first index. Communication start and stop, and each panel's ExpandedChanged handler, switch the
 * matching monitor accordingly.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Gui.MotionControlBase;
using Lanrovel.Gui.ParameterToolbox;
using Lanrovel.Engineering;
using Lanrovel.Services.Parameter;

namespace Lanrovel.Gui.MotionControls
{
	public partial class AxesGroupBasicSettings : MotionBaseControl
	{
		public AxesGroupBasicSettings()
		{
			InitializeComponent();
		}

		#region IMotionBaseControl implementation
		public override void Initialize(IMotionControlHandler motionControlHandler, Collection<int> indexList, IMotionMenuDescription motionMenuDescription)
		{
			try
			{
				base.Initialize(motionControlHandler, indexList, motionMenuDescription);

				parameterMonitorComponentMaxValues.Initialize(motionControlHandler.Device);
				parameterMonitorComponentPathPlanning.Initialize(motionControlHandler.Device);

				// indexList[0] must exist: an empty list throws here, and the empty catch swallows
				// it like any other failure after base.Initialize.
				if (SystemManager.GetService<IIndexParameterManager>().GetIndexParameter(motionControlHandler.Device, indexList[0], 31) == null)
				{
					label3.Visible = false;  
				}
			}
			catch
			{

			}

			
		}


		public override void StartCommunication()
		{
			base.StartCommunication();

			if (expPanelPathPlanning.IsExpanded)
			{
				parameterMonitorComponentPathPlanning.Start();
			}

			if (expPanelMaxValues.IsExpanded)
			{
				parameterMonitorComponentMaxValues.Start();
			}
		}

		public override void StopCommunication()
		{
			base.StopCommunication();

			// Only monitors of expanded panels were started, and collapsing a panel already
			// stopped its monitor, so only expanded ones are stopped here.
			if (expPanelPathPlanning.IsExpanded)
			{
				parameterMonitorComponentPathPlanning.Stop();
			}

			if (expPanelMaxValues.IsExpanded)
			{
				parameterMonitorComponentMaxValues.Stop();
			}
		}
		#endregion

		/// <summary>
		/// Runs on every expand or collapse, so the monitor runs exactly while the panel is open.
		/// </summary>
		private void expPanelPathPlanning_ExpandedChanged(object sender, EventArgs e)
		{
			if (expPanelPathPlanning.IsExpanded)
			{
				parameterMonitorComponentPathPlanning.Start();
			}
			else
			{
				parameterMonitorComponentPathPlanning.Stop();
			}
		}

		private void expPanelMaxValues_ExpandedChanged(object sender, EventArgs e)
		{
			if (expPanelMaxValues.IsExpanded)
			{
				parameterMonitorComponentMaxValues.Start();
			}
			else
			{
				parameterMonitorComponentMaxValues.Stop();
			}
		}


	}
}
