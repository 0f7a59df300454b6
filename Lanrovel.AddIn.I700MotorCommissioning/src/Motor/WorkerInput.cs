/*
 * Carries inputs as one object: the cultures of the thread that creates it, plus fields the caller
 * fills in afterwards.
 */
using System.Globalization;
using Lanrovel.Model.Device;
using Lanrovel.Model.Motor;
using Lanrovel.Services.Parameter;
using Lanrovel.Strategies.Motor;

namespace Lanrovel.AddIn.I700MotorCommissioning.Motor
{
    internal class WorkerInput
    {
        #region constructor

        internal WorkerInput()
        {
            // Culture is per thread, so these hold the constructing thread's cultures, whichever
            // thread later reads them.
            CurrentCulture = CultureInfo.CurrentCulture;
            CurrentUICulture = CultureInfo.CurrentUICulture;
        }

        #endregion

        #region properties

        internal CultureInfo CurrentCulture { get; private set; }

        internal CultureInfo CurrentUICulture { get; private set; }

        #endregion

        #region fields

        /// <summary>
        /// The constructor sets none of these fields, so each keeps its default value until
        /// assigned.
        /// </summary>
        internal UseCase UseCase;
        internal IDevice Device;
        internal int Offset;
        internal IIndexParameterManager IndexParameterManager;
        internal IMotorCommissioning MotorCommissioningStrategy;
        internal IMotorDescription RecentlySelectedMotor;
        internal ThermalSensorSettings ThermalSensorSettings;

        #endregion
    }
}
