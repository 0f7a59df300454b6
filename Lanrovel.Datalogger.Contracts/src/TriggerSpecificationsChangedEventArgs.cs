/*
 * Event data holding the trigger source in use before a change and the one after it. Both are
 * fixed at construction and can only be read afterwards.
 */
namespace Lanrovel.Datalogger.Contracts.Model
{
    using System;

    using Lanrovel.Datalogger.Contracts.Model.Specification;

    public class TriggerSpecificationsChangedEventArgs : EventArgs
    {
        private ITriggerSource oldTriggerSource;
        private ITriggerSource newTriggerSource;

        #region Constructor

        /// <summary>
        /// Either argument may be null. Both are stored as given, with no check that they differ.
        /// </summary>
        public TriggerSpecificationsChangedEventArgs(ITriggerSource oldTriggerSource, ITriggerSource newTriggerSource)
        {
            this.oldTriggerSource = oldTriggerSource;
            this.newTriggerSource = newTriggerSource;
        }

        #endregion

        #region Properties

        public ITriggerSource OldTriggerSource
        {
            get
            {
                return this.oldTriggerSource;
            }
        }

        public ITriggerSource NewTriggerSource
        {
            get
            {
                return this.newTriggerSource;
            }
        }

        #endregion
    }
}
