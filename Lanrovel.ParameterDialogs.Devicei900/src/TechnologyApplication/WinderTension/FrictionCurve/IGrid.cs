namespace Lanrovel.ParameterDialogs.Devicei900.TechnologyApplication.WinderTension.FrictionCurve
{
    using System.Windows.Forms;
    using Lanrovel.Model.Parameter;

    /// <summary>
    /// Grid of P306[...].
    /// </summary>
    public interface IGrid
    {
        /// <summary>
        /// Notify the grid that a cell changed.
        /// </summary>
        /// <param name="cell">  The cell that has to be updated. </param>
        /// <param name="parameterResult"> The new cell value. </param>
        void NotifyOnlineResult(DataGridViewCell cell, IParameterResult parameterResult);

        /// <summary>
        /// Notify the grid that a cell changed.
        /// </summary>
        /// <param name="cell">  The cell that has to be updated. </param>
        /// <param name="parameterValue"> The new cell value. </param>
        void NotifyOfflineValue(DataGridViewCell cell, IParameterValue parameterValue);

        /// <summary>
        /// Notify the grid that a cell changed.
        /// </summary>
        /// <param name="cell">  The cell that has to be updated. </param>
        /// <param name="parameterResult"> The new cell value. </param>
        void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult);
    }
}
