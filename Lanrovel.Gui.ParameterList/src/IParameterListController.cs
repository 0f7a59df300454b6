using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.ParameterList
{
    /// <summary>
    /// Controller to handle a DataGridView control with parameters.
    /// </summary>
    public interface IParameterListController
    {
        /// <summary>
        /// Creates the columns.
        /// </summary>
        /// <param name="dataGridView">The data grid view.</param>
        void CreateColumns(DataGridView dataGridView);

        /// <summary>
        /// Initializes the row.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="parameter">The parameter.</param>
        void InitializeRow(DataGridViewRow row, IParameter parameter);

        /// <summary>
        /// Refreshes the row.
        /// </summary>
        /// <param name="row">The row.</param>
        void RefreshRow(DataGridViewRow row);

        /// <summary>
        /// Notifies the parameter result.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="parameterResult">The parameter result.</param>
        void NotifyParameterResult(DataGridViewRow row, IParameterResult parameterResult);

        /// <summary>
        /// Notifies the start write.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="parameterValue">The parameter value.</param>
        void NotifyStartWrite(DataGridViewCell cell, IParameterValue parameterValue);

        /// <summary>
        /// Notifies the write result.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <param name="parameterResult">The parameter result.</param>
        void NotifyWriteResult(DataGridViewCell cell, IParameterResult parameterResult);

        /// <summary>
        /// Gets the displayed parameter value.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns>The parameter value.</returns>
        IParameterValue GetParameterValue(DataGridViewCell cell);

        /// <summary>
        /// Gets the displayed parameter value.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>The parameter value.</returns>
        IParameterValue GetParameterValue(DataGridViewRow row);

        /// <summary>
        /// Gets the displayed parameter result.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>
        /// The parameter result.
        /// </returns>
        IParameterResult GetParameterResult(DataGridViewRow row);

        /// <summary>
        /// Gets the index of the edit column.
        /// </summary>
        /// <value>
        /// The index of the edit column.
        /// </value>
        int EditColumnIndex { get; }

        /// <summary>
        /// Determines whether [is edit allowed] [the specified cell].
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns>
        ///   <c>true</c> if [is edit allowed] [the specified cell]; otherwise, <c>false</c>.
        /// </returns>
        bool IsEditAllowed(DataGridViewCell cell);

        /// <summary>
        /// Gets the information text.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <returns>The informaiton text.</returns>
        string GetInfoText(DataGridViewRow row);
        /// <summary>
        /// Gets string of values for search
        /// </summary>
        /// <param name="parameter"><see cref="IParameter"/></param>
        /// <returns>Array of string</returns>
		IEnumerable<string> GetSearchTexts(IParameter parameter);

        /// <summary>
        /// Notifies after rows created.
        /// </summary>
        /// <param name="grid">The grid.</param>
        void AfterRowsCreated(DataGridView grid);

        /// <summary>
        /// Gets or sets the current row.
        /// </summary>
        /// <value>
        /// The current row.
        /// </value>
        DataGridViewRow CurrentRow { get; set; }
    }
}
