/*
 * Receives the completion callback of a parameter access and passes the result to the grid for the
 * one cell it was created for. NotifyFinished first moves itself onto the main UI thread. Then it
 * sends online results with the whole result, and any other data source with only the parameter
 * value.
 */
using System.Windows.Forms;

using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;

namespace Lanrovel.ParameterDialogs.Devicei900.Communication.Systembus
{
    /// <summary>
    /// Gibt das Zielobjekt bekannt, falls das Lesen des Parameters mit Erfolg beendet wurde.
    /// </summary>
    internal class ReadParameterResultNotification : IParameterResultNotification
    {
        #region private member
        private readonly IGrid Grid;
        private readonly DataGridViewCell cell;
        #endregion
        
        #region ctor
        public ReadParameterResultNotification(IGrid grid, DataGridViewCell cell)
        {
            this.Grid = grid;
            this.cell = cell;
        }
        #endregion

        #region IParameterResultNotification implementation
        /// <summary>
        /// Result notification.
        /// </summary>
        /// <param name="result">Result of an access on parameters.</param>
        public void NotifyFinished(IParameterResult result)
        {
            // When called from another thread, the method re-runs itself through Invoke on the
            // main form and returns. The second call then runs on the UI thread, where grid cells
            // may be updated. Invoke blocks the calling thread until that call is done.
            if (SystemManager.Main.InvokeRequired)
            {
                SystemManager.Main.Invoke(new NotifyFinishedDelegate(NotifyFinished), new object[] { result });
                return;
            }

            if(result.DataSource == ParameterValueDataSource.Online)
            {
                Grid.NotifyOnlineResult(cell, result);
            }
            else
            {
                Grid.NotifyOfflineValue(cell, result.ParameterValue);
            }
        }
        #endregion

        #region delegate
        /// <summary>
        /// Gives NotifyFinished the signature needed to pass it to Invoke above.
        /// </summary>
        private delegate void NotifyFinishedDelegate(IParameterResult result); 
        #endregion
    }
}
