using System;
using Lanrovel.Model.Parameter;
using System.Windows.Forms;
using Lanrovel.Engineering;


namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Sequencer
{
    #region Class ReadParameterResultNotification
    /// <summary>
    /// Implements <see cref="IParameterResultNotification"/> to get notifications when 
    /// read parameters operation is finished, in order to fill the parameter value in 
    /// Grid Cell
    /// @since 3.16.0
    /// </summary>
    internal class ReadParameterResultNotification: IParameterResultNotification
    {
        #region Private Members
        private readonly ISequencerGrid Grid;
        private readonly DataGridViewCell cell;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates instance of Class 
        /// <see cref="ReadParameterResultNotification"/>
        /// </summary>
        /// <param name="grid">Grid object inside in which cell value is to set</param>
        /// <param name="cell">cell in which value is to set</param>
        public ReadParameterResultNotification(ISequencerGrid grid, DataGridViewCell cell)
        {
            Grid = grid;
            this.cell = cell;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Called to notifies parameter read operation has finished and
        /// fill cell value with <paramref name="result"/>
        /// </summary>
        /// <param name="result">Parameter read operation result</param>
        public void NotifyFinished(IParameterResult result)
        {
            // Grid cells belong to the UI thread, so a notification arriving from a worker thread
            // is marshalled there before the grid is touched.
            if(SystemManager.Main.InvokeRequired)
            {
                NotifyFinishedDelegate callBack = NotifyFinished;
                // Invoke blocks until the re-entered call has run on the UI thread, so the grid is
                // updated before this method returns to the reading thread.
                SystemManager.Main.Invoke(callBack, new object[] { result });
                return;
            }

            // Only a value read from the device is treated as live; any other data source is shown
            // as a stored offline value.
            if(result.DataSource == ParameterValueDataSource.Device)
            {
                // The whole result goes to the grid here, while the offline path passes only its
                // value.
                Grid.NotifyOnlineResult(cell, result);
                return;
            }
            Grid.NotifyOfflineValue(cell, result.ParameterValue);
        }        
        #endregion

        #region Nested type declaration : Delegate
        /// <summary>
        /// Delegate used to re-enter NotifyFinished through Control.Invoke.
        /// </summary>
        private delegate void NotifyFinishedDelegate(IParameterResult result);
        #endregion
    }
    #endregion
}
