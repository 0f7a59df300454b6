using System;
using System.Windows.Forms;
using Lanrovel.Gui.Common;
using Lanrovel.Model.Parameter;

namespace Lanrovel.Gui.Deviceixxx.ParameterDialogs.Psco
{
	/// <summary>
	/// Interface for edit controls in parameter value dialog.
	/// </summary>
	internal interface IEditControl
	{
		#region Properties
		/// <summary>
		/// Gets the core control.
		/// </summary>
		/// <value>The core control.</value>
		Control Control
		{ get; }

		/// <summary>
		/// Gets a value indicating whether the current value of a control is changed.
		/// </summary>
		/// <value>A value indicating whether the current value of a control is changed.</value>
		bool IsValueChanged
		{ get; }

		/// <summary>
		/// Gets a value indicating whether the current value of a control is valid.
		/// </summary>
		/// <value>A value indicating whether the current value of a control is valid.</value>
		bool IsValueValid
		{ get; }

		/// <summary>
        /// Gets or sets the edit mode of a control.
		/// </summary>
		/// <value>The edit mode of a control.</value>
		EditMode EditMode
		{ get; set; }

		/// <summary>
        /// Gets or sets the value style of a control.
		/// </summary>
		/// <value>The value style of a control.</value>
		ValueStyle ValueStyle
		{ get; set; }

		/// <summary>
		/// Gets the current value of a control.
		/// </summary>
		/// <value>The current value of a control.</value>
		IParameterValue ParameterValue
		{ get; }

	    /// <summary>
        /// Gets the value of the parameter before editing.
        /// </summary>
        /// <value>The value of the parameter before editing.</value>
        IParameterValue InitialValue
        { get; }

		#endregion
		/// <summary>
		/// Initializes the control with the specified parameter and value.
		/// </summary>
		/// <param name="parameter">
		/// The parameter to be edited; must not be <see langword="null" />.
		/// </param>
		/// <param name="parameterValue">
		/// The parameter value to be edited; must not be <see langword="null" />.
		/// </param>
		/// <param name="initialValue">The initial value.</param>
		void Initialize(IParameter parameter, 
            IParameter parameterValue,
			IParameterValue initialValue);

        /// <summary>
        /// Cancels the current value edit (restores the initial value). 
        /// </summary>
        void CancelEdit();

		/// <summary>
		/// Notifies the specified parameter result.
		/// </summary>
		/// <param name="parameterResult">The parameter result to initialize with.</param>
		void Notify(IParameterResult parameterResult);

	    /// <summary>
	    /// Shows the value of a parameter result.
	    /// </summary>
	    /// <param name="baseParameterResult">The initial parameter result to initialize with.</param>
	    /// <param name="parameterValue">The parameter value to show.</param>
        void Notify(IParameterResult baseParameterResult, IParameterValue parameterValue);

        #region Events

        /// <summary>
        /// Fires when current value changed.
        /// </summary>
        event EventHandler<EventArgs> ValueChanged;

        /// <summary>
        /// Fires when current value has been confirmed.
        /// </summary>
        event EventHandler<EventArgs> ValueConfirmed;

        /// <summary>
        /// Fires when editing was cancelled.
        /// </summary>
        event EventHandler<EventArgs> EditCanceled;
        #endregion
    }
}
