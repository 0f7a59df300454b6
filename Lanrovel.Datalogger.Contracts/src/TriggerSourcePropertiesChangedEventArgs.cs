/*
 * Carries nothing beyond EventArgs, so handlers learn only that the event fired.
 */
namespace Lanrovel.Datalogger.Contracts.Model
{
    using System;

    public class TriggerSourcePropertiesChangedEventArgs : EventArgs
    {
        #region Constructor

        public TriggerSourcePropertiesChangedEventArgs()
        {
        }

        #endregion
    }
}
