using System.ComponentModel;
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.Speed
{
    /// <summary>
    /// A notification called from the ParameterReadAdapter for grid columns.
    /// </summary>
    internal class ReadParameterResultNotification : IParameterResultNotification
    {
        // instance parameters, injected from the constructor
        private readonly IProfilesGrid Grid;
        private readonly DataGridViewCell cell;

        /// <summary>
        /// Instantiates the notification.
        /// </summary>
        /// <param name="grid">The common grid with all profiles.</param>
        /// <param name="cell">The cell.</param>
        public ReadParameterResultNotification( IProfilesGrid grid,
                                                DataGridViewCell cell )
        {
            Grid = grid;
            this.cell = cell;
        }

        /// <summary>
        /// This method is called by <see cref="ParameterReadAdapter"/> and informs the grid,
        /// that a parameter read has finished.
        /// </summary>
        /// <param name="result"></param>
        public void NotifyFinished( IParameterResult result )
        {
            // Read results can arrive on a worker thread. The call is marshalled onto the thread
            // that owns the main form, so the grid is only touched on the user-interface thread.
            if ( SystemManager.Main.InvokeRequired )
            {
                ( ( ISynchronizeInvoke )( SystemManager.Main ) ).Invoke( new NotifyFinishedDelegate( NotifyFinished ),
                                                                         new IParameterResult[] { result } );
                // The call through Invoke has already passed the result to the grid, so this
                // thread must stop here.
                return;
            }

            // Device results go to the grid as online results, with the whole result. Any other
            // data source is passed on only as an offline value.
            if ( result.DataSource == ParameterValueDataSource.Device )
            {
                Grid.NotifyOnlineResult( cell, result );
            }
            else
            {
                Grid.NotifyOfflineValue( cell, result.ParameterValue );
            }
        }

        // headers for delegates
        private delegate void NotifyFinishedDelegate( IParameterResult result );
    }
}
