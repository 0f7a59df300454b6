/*
 * Gives the rest of the application its muting operations by forwarding each call to one muting
 * strategy chosen at run time. MEF fills DescriptionManager and MutingManager. Once both are
 * present, the MutingStrategy property asks the manager for the strategy that matches the current
 * safety option description and caches it. GetMutingState and ReadMutingState report NotMuted when
 * no strategy exists. The other operations call the strategy directly, so callers check
 * IsMutingSupported first.
 */
namespace Lanrovel.Safety.MutingInputStates
{
    using Lanrovel.Safety.Model;
    using Lanrovel.Safety.Services;
    using Strategies;
    using System;
    using System.ComponentModel.Composition;

    [Export(typeof(IMuting))]
    internal class Muting : IMuting
    {
        [Import]
        internal IDescriptionManager DescriptionManager { get; set; }

        [Import]
        internal IMutingManager MutingManager { get; set; }

        /// <summary>
        /// Cached strategy. It stays null until both imports are set and the manager finds a match,
        /// and a null result is looked up again on every access.
        /// </summary>
        private IMutingStrategy mutingStrategy;
        private IMutingStrategy MutingStrategy
        {
            get
            {
                if (this.MutingManager != null && this.DescriptionManager != null && this.mutingStrategy == null)
                {
                    this.mutingStrategy = this.MutingManager.GetMutingStrategy(this.DescriptionManager.SafetyOptionDescription);
                }
                return this.mutingStrategy;
            }
        }

        /// <summary>
        /// True only when a strategy could be resolved; reading it also triggers the lazy lookup.
        /// </summary>
        public bool IsMutingSupported => this.MutingStrategy != null;

        public OperationResult PrepareMuting()
        {
            return this.MutingStrategy.PrepareMuting();
        }

        public OperationResult StartMuting()
        {
            return this.MutingStrategy.StartMuting();
        }

        public OperationResult StopMuting()
        {
            return this.MutingStrategy.StopMuting();
        }

        public OperationResult StopPrepareMutingCommand()
        {
            return this.MutingStrategy.StopPrepareMutingCommand();
        }

        public OperationResult<uint> GetMutingPasswordHash(bool isStoredOnDevice)
        {
            return this.MutingStrategy.GetMutingPasswordHash(isStoredOnDevice);
        }

        public OperationResult SetMutingPassword(string password)
        {
            // Empty strings are rejected here as well as null, so an empty password never reaches
            // the strategy's hashing code.
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException(nameof(password));
            }
            return this.MutingStrategy.SetMutingPassword(password);
        }

        public OperationResult VerifyMutingPassword(string password, bool isStoredOnDevice)
        {
            if (string.IsNullOrEmpty(password))
            {
                throw new ArgumentNullException(nameof(password));
            }
            return this.MutingStrategy.VerifyMutingPassword(password, isStoredOnDevice);
        }

        public OperationResult<MutingState> GetMutingState()
        {
            // With no strategy this reports success with NotMuted instead of failing, so an
            // unsupported device looks simply not muted.
            if (this.MutingStrategy != null)
            {
                return this.MutingStrategy.GetMutingState();
            }
            return new OperationResult<MutingState>(true, MutingState.NotMuted);
        }

        public OperationResult<MutingState> ReadMutingState(object engineeringDevice)
        {
            // The device argument is checked before support is known, so a null device throws even
            // when muting is unsupported.
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException(nameof(engineeringDevice));
            }
            if (this.MutingStrategy != null)
            {
                return this.MutingStrategy.ReadMutingState(engineeringDevice);
            }
            return new OperationResult<MutingState>(true, MutingState.NotMuted);
        }

        public OperationResult<TimeSpan> GetRemainingTime()
        {
            return this.MutingStrategy.GetRemainingTime();
        }

        public OperationResult<IIdentificationParameters> GetIdentificationParameters(object engineeringDevice)
        {
            if (engineeringDevice == null)
            {
                throw new ArgumentNullException(nameof(engineeringDevice));
            }
            return this.MutingStrategy.GetIdentificationParameters(engineeringDevice);
        }

        public void Close()
        {
            // Releases the strategy's timer. Like the other pass-through calls, it needs a
            // resolved strategy.
            this.MutingStrategy.Close();
        }
    }
}
