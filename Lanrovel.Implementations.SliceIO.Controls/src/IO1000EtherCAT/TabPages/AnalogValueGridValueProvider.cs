using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Forms;

using LanrovelEngineering = Lanrovel.Engineering;
using LanrovelDevice = Lanrovel.Model.Device;
using LanrovelParameter = Lanrovel.Model.Parameter;
using LanrovelAction = Lanrovel.Services.Action;
using LanrovelUnity = Unity;
using LanrovelServices = Lanrovel.Engineering.SystemManager;


namespace Lanrovel.Implementations.SliceIO.Controls.IO1000EtherCAT.TabPages
{
    /// <summary>
    /// DataGridView' cell style provider for standard analog values.
    /// </summary>
    internal class AnalogValueGridValueProvider : IGridValueProvider
    {
        #region Fields

        /// <summary>
        /// Tracing service.
        /// </summary>
        private readonly LanrovelEngineering.ITracing tracing;

        /// <summary>
        /// Parameter value to write from the control.
        /// </summary>
        private LanrovelParameter.IParameterValue parameterRawValue;

        /// <summary>
        /// Parameter value signalValueDisplayFunction.
        /// </summary>
        private LanrovelParameter.IParameterValue parameterSignalFunction;

        /// <summary>
        /// The cell content is controlled by several EtherCAT parameters.
        /// </summary>
        private readonly ReadOnlyCollection<LanrovelParameter.IParameterValue> parameters;

        /// <summary>
        /// The action manager to get the current execution level.
        /// </summary>
        private LanrovelAction.IActionManager actionManager;

        /// <summary>
        /// The last error text to show.
        /// </summary>
        private string lastErrorText = string.Empty;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the AnalogValueGridValueProvider class.
        /// </summary>
        /// <param name="cell">The cell to provide.</param>
        /// <param name="parameterRawValue">The parameter related to the cell.</param>
        /// <param name="parameterSignalFunction">The parameter related to the cell.</param>
        public AnalogValueGridValueProvider(DataGridViewCell cell, LanrovelParameter.IParameterValue parameterRawValue, LanrovelParameter.IParameterValue parameterSignalFunction)
        {
            // Services are looked up once here; if the action manager is not registered,
            // UpdateCell falls back to the engineering execution level.
            this.tracing = LanrovelServices.GetTracing(this);
            this.actionManager = LanrovelServices.GetService<LanrovelAction.IActionManager>();

            this.Cell = cell;
            this.parameterRawValue = parameterRawValue;
            this.parameterSignalFunction = parameterSignalFunction;

            // The order is fixed: raw value first, then the signal function. Callers read
            // Parameters to know which values this cell depends on.
            List<LanrovelParameter.IParameterValue> parameterList = new List<LanrovelParameter.IParameterValue>(2);
            parameterList.Add(parameterRawValue);
            parameterList.Add(parameterSignalFunction);
            this.parameters = parameterList.AsReadOnly();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the cell which is provided by this class.
        /// </summary>
        public DataGridViewCell Cell { get; private set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Dropping both parameter values makes GetValueString return an empty string until new
        /// values arrive through SetParameterValue. Error text is shown only while HasError is
        /// set.
        /// </summary>
        public virtual void SetError(string errorText)
        {
            this.HasError = true;
            this.lastErrorText = errorText;
            this.parameterRawValue = null;
            this.parameterSignalFunction = null;
        }

        /// <summary>
        /// Updates the Cell in case new parameter values are available.
        /// </summary>
        public void UpdateCell()
        {
            // An error text takes priority over the scaled reading.
            this.Cell.Value = this.HasError ? this.lastErrorText : this.GetValueString();

            LanrovelAction.ActionManagerExecutionLevel executionLevel = LanrovelAction.ActionManagerExecutionLevel.Engineering;
            if (actionManager != null)
                executionLevel = actionManager.ExecutionLevel;

            // Colour priority is error, then a non-engineering execution level (always a read-only
            // colour), then online or offline state. The early returns keep that order.
            if (this.HasError)
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ?
                    ModuleGridControl.OnlineErrorReadonlyBackColor :
                    ModuleGridControl.OnlineErrorWriteableBackColor;
                return;
            }
            if (executionLevel != LanrovelAction.ActionManagerExecutionLevel.Engineering)
            {
                // Outside engineering level the cell gets a read-only colour even if the cell
                // itself is writeable.
                this.Cell.Style.BackColor = this.IsOnline ?
                    IO1000Can.TabPages.ModuleGridControl.OnlineReadonlyBackColor :
                    IO1000Can.TabPages.ModuleGridControl.OfflineReadonlyBackColor;
                return;
            }
            if (this.IsOnline)
            {
                this.Cell.Style.BackColor = this.Cell.ReadOnly ?
                    ModuleGridControl.OnlineReadonlyBackColor :
                    ModuleGridControl.OnlineWriteableBackColor;
                return;
            }
            this.Cell.Style.BackColor = this.Cell.ReadOnly ?
                ModuleGridControl.OfflineReadonlyBackColor :
                ModuleGridControl.OfflineWriteableBackColor;
        }

        /// <summary>
        /// Begins to edit the contents of the cell with a custom DataGridView.
        /// In this case the parameter's value is displayed by a combobox.
        /// </summary>
        public void BeginEdit()
        {
        }

        /// <summary>
        /// Ends cell editing.
        /// </summary>
        public void EndEdit()
        {
        }

        /// <summary>
        /// Sets the focus to the edit control.
        /// </summary>
        public void SetFocus()
        {
        }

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
            // The error flag is cleared even when the incoming value is null or matches neither
            // parameter.
            this.HasError = false;

            if (parameterValue == null)
                return;

            // Incoming values are matched against the parameters given at construction, so they
            // are stored even after SetError has cleared the current values.
            if (this.parameters[0] == null)
                return;

            // Parameters are matched by reference to the parameter definition, not by value. A
            // value for any other parameter is ignored.
            if (parameterValue.Parameter == this.parameters[0].Parameter)
            {
                this.parameterRawValue = parameterValue;
                return;
            }

            if (this.parameters[1] == null)
                return;

            if (parameterValue.Parameter == this.parameters[1].Parameter)
            {
                this.parameterSignalFunction = parameterValue;
                return;
            }
        }


        /// <summary>
        /// Gets a value indicating whether the parameter has not been written to the 
        /// slave device yet. This is the case if raw value or parameterSignalFunction value is changed.
        /// </summary>
        public bool IsOnline { get; set; }


        /// <summary>
        /// Gets a value indicating whether the control has an error that
        /// has not been resolved yet. This is the case if the attempt 
        /// to write a value to the control has failed.
        /// </summary>
        public bool HasError { get; protected set; }

        /// <summary>
        /// Calculates the cell content according to raw value and scaling from parameterSignalFunction
        /// </summary>
        private string GetValueString()
        {
            // Any conversion failure is traced, and the cell shows the literal text "null" instead
            // of throwing into the grid.
            try
            {
                if (this.parameterRawValue == null)
                    return "";

                // If no value has been read yet, the parameter's default value is scaled instead.
                double raw = Convert.ToDouble(this.parameterRawValue.Value ?? this.parameterRawValue.Parameter.DefaultValue.Value);

                double rangeRaw, offsetRaw, range, offset;
                int digits;

                // For an unknown or missing signal function, the raw number is shown unscaled.
                if (!this.GetScaling(out rangeRaw, out offsetRaw, out range, out offset, out digits)) 
                    return raw.ToString();

                // calculate the signal value according to rangeRaw and offsetRaw
                raw -= offsetRaw;
                // Result = (raw - offsetRaw) * range / rangeRaw + offset. For example, with
                // function "16" a raw value of 13824 gives 13824 * 10 / 27648 = 5.00.
                raw *= range;
                raw /= rangeRaw;
                raw += offset;

                // round to certain number of digits
                raw = Math.Round(raw, digits);

                // The output uses the current culture's number format, so the decimal separator
                // follows the machine settings.
                return raw.ToString();
            }
            catch (Exception exc)
            {
                this.tracing.Exception(exc);
                return "null";
            }
        }

        /// <summary>
        /// Gets the scaling according to select setting with parameter signalFunction.
        /// </summary>
        /// <param name="rangeRaw">The unscaled value for double.</param>
        /// <param name="offsetRaw">The unscaled value for double.</param>
        /// <param name="range">The scaled value for double.</param>
        /// <param name="offset">The scaled value for double.</param>
        /// <param name="digits">The amount of digits to round to.</param>
        private bool GetScaling(out double rangeRaw, out double offsetRaw, out double range, out double offset, out int digits)
        {
            // Every path assigns all out values, including the default case and the catch block.
            // The neutral fallback 1/0/1/0 leaves the raw value unchanged if it is used.
            try
            {
                // A null signal function value makes the switch take the default case.
                string function = null;
                if (this.parameterSignalFunction != null)
                    function = this.parameterSignalFunction.Value.ToString();

                // Cases are matched on the string form of the signal function value, so the value
                // must convert to exactly these decimal texts.
                switch (function)
                {
                    #region 0..10V
                    case "16":
                        rangeRaw = 27648;
                        offsetRaw = 0;
                        range = 10;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion 0..10V

                    #region 0..10V without overriding
                    case "32":
                        rangeRaw = 16384;
                        offsetRaw = 0;
                        range = 10;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion 0..10V without overriding

                    #region 2..10V
                    case "48":
                        rangeRaw = 27648;
                        offsetRaw = 0;
                        range = 16;
                        offset = 4;
                        digits = 2;
                        return true;
                    #endregion 2..10V

                    #region 2..20mA
                    case "49":
                        rangeRaw = 27648;
                        offsetRaw = 0;
                        range = 20;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion 2..20mA

                    #region 2..10V without overriding
                    case "64":
                        rangeRaw = 16384;
                        offsetRaw = 0;
                        range = 16;
                        offset = 4;
                        digits = 2;
                        return true;
                        #endregion 2..10V without overriding

                    #region 2..20mA without overriding
                    case "65":
                        rangeRaw = 16384;
                        offsetRaw = 0;
                        range = 20;
                        offset = 0;
                        digits = 2;
                        return true;
                        #endregion 2..20mA without overriding

                    #region 0..10V high resolution
                    case "80":
                    case "81":
                    case "88":
                    case "89":
                    case "96":
                    case "97":
                        // Example: raw 5000 gives (5000 + 2000) * 1050 / 10500 - 200 = 500,
                        // rounded to whole numbers.
                        rangeRaw = 10500;
                        offsetRaw = -2000;
                        range = 1050;
                        offset = -200;
                        digits = 0;
                        return true;
                    #endregion 0..10V high resolution

                    #region 2..10V high resolution
                    case "82":
                    case "83":
                    case "90":
                    case "91":
                    case "98":
                    case "99":
                        // Example: raw 0 gives (0 + 600) * 310 / 3100 - 60 = 0.
                        rangeRaw = 3100;
                        offsetRaw = -600;
                        range = 310;
                        offset = -60;
                        digits = 0;
                        return true;
                    #endregion 2..10V high resolution

                    #region -60mV..60mV
                    case "112":
                    case "128":
                        // Here raw 32767 maps to exactly 60 and raw -32767 maps to -60, because
                        // the scaling is symmetric around zero.
                        rangeRaw = 32767;
                        offsetRaw = 0;
                        range = 60;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion -60mV..60mV

                    #region -600mV..600mV
                    case "113":
                    case "129":
                        rangeRaw = 32767;
                        offsetRaw = 0;
                        range = 600;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion -600mV..600mV

                    #region -3V..3V
                    case "114":
                    case "130":
                        rangeRaw = 32767;
                        offsetRaw = 0;
                        range = 3000;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion -3V..3V

                    #region -6V...6V
                    case "115":
                        rangeRaw = 32767;
                        offsetRaw = 0;
                        range = 6000;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion -6V...6V
                    #region 0..60mV
                    case "144":
                    case "160":
                        rangeRaw = 6000;
                        offsetRaw = 0;
                        range = 60;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion 0..60mV

                    #region 0..600mV
                    case "145":
                    case "161":
                        rangeRaw = 6000;
                        offsetRaw = 0;
                        range = 600;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion 0..600mV

                    #region 0..3V
                    case "146":
                    case "162":
                        rangeRaw = 30000;
                        offsetRaw = 0;
                        range = 3000;
                        offset = 0;
                        digits = 2;
                        return true;
                    #endregion 0..3V

                    #region PT100 +/-850°C
                    case "176":
                    case "192":
                        // Example: raw 2000 gives (2000 + 2100) * 1410 / 14100 - 210 = 200.0,
                        // shown with one decimal digit.
                        rangeRaw = 14100;
                        offsetRaw = -2100;
                        range = 1410;
                        offset = -210;
                        digits = 1;
                        return true;
                    #endregion PT100 +/-850°C

                    #region PT100 -180..+665.9°C
                    case "177":
                    case "193":
                        rangeRaw = 16420;
                        offsetRaw = -2700;
                        range = 1642;
                        offset = -270;
                        digits = 1;
                        return true;
                    #endregion PT100 -180..+665.9°C
                    #region Ni100 -150..+617.9°C
                    case "178":
                    case "194":
                        rangeRaw = 15700;
                        offsetRaw = -2700;
                        range = 1570;
                        offset = -270;
                        digits = 1;
                        return true;
                    #endregion Ni100 -150..+617.9°C
                    #region PT100 -200..+849.9°C
                    case "179":
                    case "180":
                    case "195":
                    case "196":
                        rangeRaw = 18190;
                        offsetRaw = -500;
                        range = 1819;
                        offset = -50;
                        digits = 1;
                        return true;
                    #endregion PT100 -200..+849.9°C
                    #region PT100 -60..+340°C
                    case "181":
                    case "197":
                        rangeRaw = 6700;
                        offsetRaw = -2700;
                        range = 670;
                        offset = -270;
                        digits = 1;
                        return true;
                    #endregion PT100 -60..+340°C
                    #region PT100 0..+340°C
                    case "182":
                    case "198":
                        // With range and rangeRaw in a ratio of 1:10 and a zero offset, the raw
                        // value is simply divided by ten. For example, 3400 gives 340.0.
                        rangeRaw = 18200;
                        offsetRaw = 0;
                        range = 1820;
                        offset = 0;
                        digits = 1;
                        return true;
                    #endregion PT100 0..+340°C

                    #region PT100 0..+850°C
                    case "183":
                        rangeRaw = 23150;
                        offsetRaw = 0;
                        range = 2315;
                        offset = 0;
                        digits = 1;
                        return true;
                    #endregion PT100 0..+850°C
                    #region Ni100 -60..+250°C
                    case "184":
                    case "200":
                        rangeRaw = 12700;
                        offsetRaw = -2700;
                        range = 1270;
                        offset = -270;
                        digits = 1;
                        return true;
                    #endregion Ni100 -60..+250°C
                    #region Ni100 -50..+210°C
                    case "185":
                    case "201":
                        rangeRaw = 11000;
                        offsetRaw = -2000;
                        range = 1100;
                        offset = -200;
                        digits = 1;
                        return true;
                    #endregion Ni100 -50..+210°C
                    #region Ni100 0..+850.0°C
                    case "199":
                        rangeRaw = 23150;
                        offsetRaw = 0;
                        range = 2315;
                        offset = 0;
                        digits = 1;
                        return true;
                    #endregion Ni100 0..+850.0°C
                    default:

                        // A false return tells GetValueString to show the raw value as is. These
                        // out values are then not used.
                        rangeRaw = 1;
                        offsetRaw = 0;
                        range = 1;
                        offset = 0;
                        digits = 0;
                        return false;
                }
            }
            catch (Exception exc)
            {
                // Failures here are traced and treated the same as an unknown function, so the
                // cell still shows the raw value.
                this.tracing.Exception(exc);
                rangeRaw = 1;
                offsetRaw = 0;
                range = 1;
                offset = 0;
                digits = 0;
                return false;
            }
        }
        #endregion Methods
    }
}
