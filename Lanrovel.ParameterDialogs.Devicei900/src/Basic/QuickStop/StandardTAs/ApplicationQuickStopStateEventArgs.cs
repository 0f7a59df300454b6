/*
 * Holds a rated-speed selection flag and an offline speed set point, both fixed once the object is
 * constructed.
 */
namespace Lanrovel.ParameterDialogs.Devicei900.Basic.QuickStop.StandardTAs
{
    public class ApplicationQuickStopStateEventArgs 
    {
        public bool IsRatedSpeedSelected { get; }

        public double SpeedSetPointOffline { get; }

        /// <summary>
        /// Stores both arguments unchecked, so any double, including negative or NaN, is kept as
        /// given.
        /// </summary>
        public ApplicationQuickStopStateEventArgs(bool isRatedSpeedSelected, double speedSetPointOffline)
        {
            this.IsRatedSpeedSelected = isRatedSpeedSelected;
            this.SpeedSetPointOffline = speedSetPointOffline;
        }
    }
}
