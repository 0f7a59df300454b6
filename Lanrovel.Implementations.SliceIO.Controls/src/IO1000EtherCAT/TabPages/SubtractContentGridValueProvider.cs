/*
 * Shows a read-only cell holding the difference of two parameter values, scaled by a factor and
 * rounded. The constructor marks the cell read-only and exposes both parameters through
 * Parameters, so value updates for either one reach SetParameterValue. Incoming online values
 * replace the initial values of the matching parameter slot. UpdateCell then writes either the
 * last error text or the computed difference and colors the cell by error and online state. The
 * edit methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Lanrovel.Engineering;
using Lanrovel.Model.Parameter;
using Lanrovel.Services.Action;

namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    using System.Collections.ObjectModel; // System's ReadOnlyCollection, not Lanrovel.Engineering's
    internal class SubtractContentGridValueProvider : IGridValueProvider
    {
        readonly ReadOnlyCollection<IParameterValue> parameters;
        readonly Engineering.ITracing tracing;
        IActionManager actionManager;
        string lastErrorText = string.Empty;
        /// <summary>
        /// The online fields stay null until SetParameterValue receives a value for the matching
        /// parameter; until then the constructor's values are used.
        /// </summary>
        IParameterValue parameter1, parameter2, onlineParmeter2, onlineParameter1;
        const int noOfBytes = 4;
        readonly float multiplicationFactor;
        readonly long maxCodeValue;
        public SubtractContentGridValueProvider(DataGridViewCell cell, IParameterValue param1, IParameterValue param2, float multiplicationFactor, long maxCodeValue)
        {
            tracing = SystemManager.GetTracing(this);
            Cell = cell;
            actionManager = SystemManager.GetService<IActionManager>();
            this.maxCodeValue = maxCodeValue;
            parameter1 = param1;
            parameter2 = param2;
            Cell.ReadOnly = true;
            List<IParameterValue> lparameters = new List<IParameterValue>(2);
            lparameters.Add(parameter1);
            lparameters.Add(parameter2);
            parameters = lparameters.AsReadOnly();

            this.multiplicationFactor = multiplicationFactor;
        }
        public bool IsOnline { get; set; }
        public DataGridViewCell Cell { get; private set; }
        public void UpdateCell()
        {
            // In the error state the stored error text replaces the computed value, so the cell
            // shows an empty string after an invalid value arrives.
            Cell.Value = HasError ? lastErrorText : GetValueString();
            // Offline is assumed when no IActionManager service was returned by SystemManager.
            ActionManagerExecutionLevel executionLevel = ActionManagerExecutionLevel.Offline;
            if (actionManager != null)
            {
                executionLevel = actionManager.ExecutionLevel;
            }
            if (HasError)
            {
                Cell.Style.BackColor = ModuleGridControl.OnlineErrorReadonlyBackColor;
            }
            else
            {
                if (executionLevel != ActionManagerExecutionLevel.Offline)
                {
                    Cell.Style.BackColor = IsOnline ? ModuleGridControl.OnlineReadonlyBackColor : ModuleGridControl.OfflineReadonlyBackColor;
                }
                else
                {
                    if (IsOnline)
                    {
                        Cell.Style.BackColor = ModuleGridControl.OnlineReadonlyBackColor;
                    }
                    else
                    {
                        Cell.Style.BackColor = ModuleGridControl.OfflineReadonlyBackColor;
                    }
                }
            }
        }
        public void BeginEdit()
        {
            // Nothing needs to be done
        }
        public void EndEdit()
        {
            // Nothing needs to be done
        }
        public void SetFocus()
        {
            // Nothing needs to be done
        }
        public ReadOnlyCollection<IParameterValue> Parameters => parameters;

        public void SetParameterValue(IParameterValue paramValue)
        {
            // Each call first clears the error state, including one set by SetError, so a later
            // valid value makes the cell show the computed difference again.
            HasError = false;
            if (paramValue == null)
            {
                return;
            }
            if (!paramValue.IsValid)
            {
                HasError = true;
                return;
            }
            try
            {
                // The slot is chosen by matching the underlying Parameter object; a value for any
                // other parameter is ignored.
                if (parameter1 != null && paramValue.Parameter == parameter1.Parameter)
                {
                    onlineParameter1 = paramValue;
                }
                else if (parameter2 != null && paramValue.Parameter == parameter2.Parameter)
                {
                    onlineParmeter2 = paramValue;
                }
            }
            catch (Exception)
            {
                HasError = true;
            }
        }
        public virtual void SetError(string errorText)
        {
            HasError = true;
            lastErrorText = errorText;
        }
        public bool HasError { get; protected set; }
        string GetValueString()
        {
            try
            {
                long min = Convert.ToInt64(onlineParameter1 != null ? onlineParameter1.Value : parameter1.Value);
                long sub = Convert.ToInt64(onlineParmeter2 != null ? onlineParmeter2.Value : parameter2.Value);
                // Each operand is capped at maxCodeValue from above only, with no lower bound.
                // With cap 100, values 120 and 20, and factor 0.5, the first becomes 100, the
                // difference is 80 and the cell shows "40".
                min = min > maxCodeValue ? maxCodeValue : min;
                sub = sub > maxCodeValue ? maxCodeValue : sub;
                return Convert.ToString(Math.Round(((min - sub) * multiplicationFactor), 0));
            }
            catch (Exception exception)
            {
                tracing.Exception(exception);
                // A failed conversion is traced and the literal text "null" is shown in the cell.
                return "null";
            }
        }
    }
}
