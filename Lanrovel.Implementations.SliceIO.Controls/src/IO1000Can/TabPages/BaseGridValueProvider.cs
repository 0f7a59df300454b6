using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Parameter;
using Unity;
using Lanrovel.Services.Action;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000Can.TabPages
{
    using System.Collections.ObjectModel; // System's ReadOnlyCollection, not Lanrovel.Engineering's
    /// <summary>
    /// Shared cell logic for providers that edit one parameter: value display, colours and error
    /// state.
    /// </summary>
    internal abstract class BaseGridValueProvider : IGridValueProvider
    {
        /// <summary>
        /// Tracing
        /// </summary>
        protected readonly ITracing Tracing;
        /// <summary>
        /// Needed because sub classes may change the ParameterValue
        /// </summary>
        private readonly ReadOnlyCollection<IParameterValue> parameters;
        /// <summary>
        /// For Comparing Execution Level
        /// </summary>
        private IActionManager actionManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cell">the grid view cell</param>
        /// <param name="parameterValue">Value of the parameter</param>
        protected BaseGridValueProvider(DataGridViewCell cell, IParameterValue parameterValue)
        {
            // Tracing is created before injection so that it is available even when the system is
            // not initialised.
            Tracing = SystemManager.GetTracing(this);
            if (SystemManager.IsInitialized)
            {
                SystemManager.InjectServices(this);
            }

            actionManager = SystemManager.GetService<IActionManager>();

            Cell = cell;
            ParameterValue = parameterValue;
            var tmpList = new List<IParameterValue> {ParameterValue};
            parameters = tmpList.AsReadOnly();
        }

        /// <summary>
        /// Parametermanager need for writing parameter
        /// </summary>
        [Dependency]
        public IParameterManager ParameterManager { get; set; }
        
        /// <summary>
        ///  The cell colum
        /// </summary>
        public DataGridViewCell Cell { get; private set; }

        /// <summary>
        /// update cell view
        /// </summary>
        public virtual void UpdateCell()
        {
            // set cell value
            if (HasError)
            {
                this.Cell.Value = lastErrorText;
            }
            else
            {
                // Both branches pass the same value, because GetValueString itself handles null.
                Cell.Value = ParameterValue != null ? GetValueString(ParameterValue) : GetValueString(null);
            }
            
            

            ActionManagerExecutionLevel actionExecutionLevel = ActionManagerExecutionLevel.Online;

            if (actionManager != null)
            {
                actionExecutionLevel = actionManager.ExecutionLevel;
            }

            // Handle background color
            if (HasError)
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ?
                                    ModuleGridControl.OnlineErrorReadonlyBackColor :
                                    ModuleGridControl.OnlineErrorWriteableBackColor;

                return;
            }
            else if (ActionManagerExecutionLevel.Online != actionExecutionLevel)
            {
                this.Cell.Style.BackColor = this.IsOnline ? ModuleGridControl.OnlineReadonlyBackColor :
                                                            ModuleGridControl.OfflineReadonlyBackColor;
                return;
            }
            else if (this.IsOnline)
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ? ModuleGridControl.OnlineReadonlyBackColor:
                                                                    ModuleGridControl.OnlineWriteableBackColor;
            }
            else
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ? ModuleGridControl.OfflineReadonlyBackColor :
                                                                    ModuleGridControl.OfflineWriteableBackColor;
            }
        }

        /// <summary>
        /// Indicates if the cell has an error
        /// </summary>
        public bool HasError { get; protected set; }
        /// <summary>
        /// sets error
        /// </summary>
        /// <param name="errorText"></param>
        public virtual void SetError(String errorText)
        {
            // Drops the parameter value. The next non-null SetParameterValue clears the error.
            HasError = true;
            lastErrorText = errorText;
            ParameterValue = null;
        }

        /// <summary>
        ///  ReadOnlyCell
        /// </summary>
        public virtual void BeginEdit()
        {
            
        }
        /// <summary>
        /// EndEdit
        /// </summary>
        public virtual void EndEdit()
        {
            
        }

        /// <summary>
        /// Focus this cell
        /// </summary>
        public virtual void SetFocus()
        {
            
        }

        /// <summary>
        /// Indicates if the cell has to be updated
        /// </summary>
        public Boolean IsOnline { get; set; }

        /// <summary>
        /// Gets the parameter value
        /// </summary>
        public ReadOnlyCollection<IParameterValue> Parameters => this.parameters;

        /// <summary>
        /// set parameter valie
        /// </summary>
        /// <param name="parValue"></param>
        public void SetParameterValue(IParameterValue parValue)
        {
            // A null value is ignored and keeps any current error.
            if (parValue == null)
            {
                return;
            }

            HasError = false;
            ParameterValue = parValue;
        }

        /// <summary>
        /// Get last error
        /// </summary>
        protected string lastErrorText = "";

        /// <summary>
        /// Property ParameterValue
        /// </summary>
        public IParameterValue ParameterValue { get; private set; }

        /// <summary>
        /// gets value string
        /// </summary>
        /// <param name="paramValue"></param>
        /// <returns></returns>
        protected virtual String GetValueString(IParameterValue paramValue)
        {
            // The base class shows the literal "null" for a missing value or a failure.
            // BitGridValueProvider shows "" for a missing value instead.
            if (paramValue == null)
            {
                return "null";
            }

            try
            {
                return paramValue.ValueText;
            }
            catch (Exception exc)
            {
                Tracing.Exception(exc);
                return "null";
            }
        }
    }
}
