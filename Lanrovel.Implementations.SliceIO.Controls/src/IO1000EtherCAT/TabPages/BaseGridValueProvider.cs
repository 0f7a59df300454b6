using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Forms;

using LanrovelEngineering = Lanrovel.Engineering;
using LanrovelParameter = Lanrovel.Model.Parameter;
using LanrovelParameterService = Lanrovel.Services.Parameter;
using LanrovelAction = Lanrovel.Services.Action;
using LanrovelUnity = Unity;
using LanrovelServices = Lanrovel.Engineering.SystemManager;
using LanrovelDeviceManager = Lanrovel.Services.Device;


namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    /// <summary>
    /// DataGridView's cell style provider for standard values.
    /// </summary>
    internal abstract class BaseGridValueProvider : IGridValueProvider
    {
        #region Fields

        /// <summary>
        /// This may be null if the service is not registered. UpdateCell then assumes the
        /// engineering execution level.
        /// </summary>
        private LanrovelAction.IActionManager actionManager;

        /// <summary>
        /// Raw last error text.
        /// </summary>
        protected string lastErrorText = "";

        /// <summary>
        /// Tracing service.
        /// </summary>
        protected readonly LanrovelEngineering.ITracing Tracing;
        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the BaseGridValueProvider class.
        /// </summary>
        /// <param name="cell">The cell to provide.</param>
        /// <param name="parameterValue">The parameter related to the cell.</param>
        protected BaseGridValueProvider(DataGridViewCell cell, LanrovelParameter.IParameterValue parameterValue)
        {
            this.Tracing = LanrovelServices.GetTracing(this);

            // Dependency injection fills ParameterManager only when the system manager is
            // initialized. Otherwise it stays null and derived writes fail inside their own try
            // blocks.
            if (LanrovelServices.IsInitialized)
                LanrovelServices.InjectServices(this);

            this.actionManager = LanrovelServices.GetService<LanrovelAction.IActionManager>();

            this.Cell = cell;
            this.ParameterValue = parameterValue;

            // This single-entry list is fixed at construction. Later values passed to
            // SetParameterValue do not change Parameters.
            List<LanrovelParameter.IParameterValue> tmpList = new List<LanrovelParameter.IParameterValue>(1);
            tmpList.Add(this.ParameterValue);
            this.parameters = tmpList.AsReadOnly();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the cell which is provided by this class.
        /// </summary>
        public DataGridViewCell Cell { get; private set; }

        /// <summary>
        /// Updates the Cell in case a new parameter value is available.
        /// </summary>
        public virtual void UpdateCell()
        {
            // A stored error text takes priority over the value. A null ParameterValue goes
            // through the overridable GetValueString(null), so derived classes decide what an
            // empty cell shows.
            if (this.HasError)
                this.Cell.Value = this.lastErrorText;
            else if (this.ParameterValue != null)
                this.Cell.Value = this.GetValueString(this.ParameterValue);
            else
                this.Cell.Value = this.GetValueString(null);

            LanrovelAction.ActionManagerExecutionLevel executionLevel = LanrovelAction.ActionManagerExecutionLevel.Engineering;
            if (actionManager != null)
                executionLevel = actionManager.ExecutionLevel;

            // Colour priority is error, then a non-engineering execution level (read-only colour),
            // then online or offline state.
            if (this.HasError)
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ? ModuleGridControl.OnlineErrorReadonlyBackColor : ModuleGridControl.OnlineErrorWriteableBackColor;
                return;
            }
            if (executionLevel != LanrovelAction.ActionManagerExecutionLevel.Engineering)
            {
                this.Cell.Style.BackColor = this.IsOnline ? ModuleGridControl.OnlineReadonlyBackColor : ModuleGridControl.OfflineReadonlyBackColor;
                return;
            }
            if (this.IsOnline)
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ? ModuleGridControl.OnlineReadonlyBackColor : ModuleGridControl.OnlineWriteableBackColor;
                return;
            }
            this.Cell.Style.BackColor = this.Cell.ReadOnly ? ModuleGridControl.OfflineReadonlyBackColor : ModuleGridControl.OfflineWriteableBackColor;
        }

        /// <summary>
        /// Gets a value indicating whether the control has an error that
        /// has not been resolved yet. This is the case if the attempt 
        /// to write a value to the control has failed.
        /// </summary>
        public bool HasError { get; protected set; }

        #region contents of updating value

        /// <summary>
        /// Clearing ParameterValue makes the cell show the derived empty text once the error is
        /// cleared, until SetParameterValue supplies a new value.
        /// </summary>
        public virtual void SetError(string errorText)
        {
            this.HasError = true;
            this.lastErrorText = errorText;
            this.ParameterValue = null;
        }

        #endregion contents of updating value

        #endregion Properties

        #region Methods

        /// <summary>
        /// Begins to edit the contents of the cell with a custom DataGridView.
        /// In this case the parameter's value is displayed by a combobox.
        /// </summary>
        public virtual void BeginEdit()
        {
        }

        /// <summary>
        /// Ends cell editing.
        /// </summary>
        public virtual void EndEdit()
        {
        }

        /// <summary>
        /// Sets the focus to the edit control.
        /// </summary>
        public virtual void SetFocus()
        {
            // Focus moves only to an editor that BeginEdit has already placed in the editing
            // panel.
            if (this.Cell.ReadOnly)
                return;
            if (this.Cell.DataGridView.EditorPanel().Controls.Count > 0)
                this.Cell.DataGridView.EditorPanel().Controls[0].Focus();
        }

        #endregion Methods

        #region ControlSpecificProperties
        private readonly ReadOnlyCollection<LanrovelParameter.IParameterValue> parameters;
        /// <summary>
        /// Gets the parameters containing operating mode, update settings and values.
        /// </summary>
        public ReadOnlyCollection<LanrovelParameter.IParameterValue> Parameters
        {
            get { return this.parameters; }
        }

        /// <summary>
        /// Sets the specified parameter value to the internal storage of this grid value provider.
        /// In case of this class, the changed value from the control is written immediatelly.
        /// </summary>
        public void SetParameterValue(LanrovelParameter.IParameterValue parameterValue)
        {
            // A null value leaves both the error state and the stored value unchanged.
            if (parameterValue == null)
                return;

            this.HasError = false;

            this.ParameterValue = parameterValue;
        }

        /// <summary>
        /// Gets the parameter manager to create parameter values and call asynchronous methods.
        /// </summary>
        [LanrovelUnity.Dependency]
        public LanrovelParameterService.IParameterManager ParameterManager { get; set; }

        /// <summary>
        /// Gets the parameter value that is represented by this control object.
        /// </summary>
        public LanrovelParameter.IParameterValue ParameterValue { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the parameter has not been written to the 
        /// controller yet. This is the case if it is changed in engineering mode.
        /// </summary>
        public bool IsOnline { get; set; }

        #endregion ControlSpecificProperties

        #region GetValueString
        /// <summary>
        /// Gets the formatted string that is displayed by this control.
        /// Override this to support custom formatting.
        /// </summary>
        /// <param name="parameterValue">Parameter value based on which the value string is built.</param>
        protected virtual string GetValueString(LanrovelParameter.IParameterValue parameterValue)
        {
            if (parameterValue == null)
                return "";

            // If no value has been read yet, the parameter's default value text is shown.
            if (parameterValue.Value == null)
                return parameterValue.Parameter.DefaultValue.ValueText;

            try
            {
                return parameterValue.ValueText;
            }
            catch (Exception exc)
            {
                this.Tracing.Exception(exc);
                return "null";
            }
        }
        #endregion GetValueString
    }
}
