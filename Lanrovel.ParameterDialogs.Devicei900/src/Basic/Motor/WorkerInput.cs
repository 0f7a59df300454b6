/*
 * Bundles the inputs a background wizard step needs into one object, and records the creating
 * thread's cultures so later code can use them.
 */
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Motor;
using System.Globalization;

namespace Lanrovel.ParameterDialogs.Devicei900.Basic.Motor
{
	#region WorkerInput
	internal class WorkerInput
	{
		internal UseCase UseCase;
		internal IDevice Device;
		internal int Offset;
		internal IIndexParameterManager IndexParameterManager;
		internal IMotorCommissioning MotorCommissioningStrategy;
		internal IMotorDescription RecentlySelectedMotor;
		internal ThermalSensorSettings ThermalSensorSettings;
		#region Constructor
		internal WorkerInput()
		{
			// These are read on the thread that runs the constructor, so creating the object on
			// the UI thread captures that thread's cultures.
			this.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
			this.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
		}
		#endregion
		#region Properties
		internal CultureInfo CurrentCulture { get; private set; }
		internal CultureInfo CurrentUICulture { get; private set; }
		#endregion
	}
	#endregion
}
