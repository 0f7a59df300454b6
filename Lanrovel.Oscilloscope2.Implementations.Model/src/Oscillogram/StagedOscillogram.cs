/*
 * Adds a stage selection to the online oscillogram: callers fill SelectableStages first, then set
 * ActiveStage, which accepts only a listed stage.
 */
using System;
using System.Collections.ObjectModel;

using Lanrovel.Oscilloscope2.Contracts.Model.Oscillogram;

namespace Lanrovel.Oscilloscope2.Implementations.Model.Oscillogram
{
    internal sealed class StagedOscillogram : OnlineOscillogram, IStagedOscillogram
    {
        #region Private Field(s)

        private Stage _activeStage;

        #endregion

        #region Public Properties

        /// <summary>
        /// Changing this collection does not recheck ActiveStage, so the active stage can later be
        /// missing from it.
        /// </summary>
        public Collection<Stage> SelectableStages { get; set; } = new Collection<Stage>();

        #endregion

        #region Ctor(s)

        public StagedOscillogram(IChannelCollection channels) : base(channels)
        {
        }

        #endregion

        #region Public Properties

        public Stage ActiveStage
        {
            get => _activeStage;
            set
            {
                // A rejected value keeps the previous stage and raises no notification.
                if (!SelectableStages.Contains(value))
                    throw new ArgumentOutOfRangeException("Value is not defined as selectable in SelectableStages.");

                _activeStage = value;

                // Raised after assignment, so listeners read the new value.
                OnPropertyChanged(nameof(ActiveStage));
            }
        }

        #endregion
    }
}
