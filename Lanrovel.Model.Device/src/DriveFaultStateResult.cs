using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lanrovel.Model.Device
{
    public class DriveFaultStateResult : IDriveFaultResult
    {
        /// <summary>
        /// The dictionary is stored as given, not copied; it may be null, typically when an error
        /// is passed.
        /// </summary>
        public DriveFaultStateResult(Dictionary<AxisSpecifier, DriveFaultState> result, object errorInstance)
        {
            this.Result = result;
            // HasError follows errorInstance only, so a non-null error always sets it true.
            this.HasError = errorInstance != null;
            this.ErrorInstance = errorInstance;
        }

        public DriveFaultStateResult(Dictionary<AxisSpecifier, DriveFaultState> result)
            : this(result, null)
        {
        }

        #region Public Properties

        /// <summary>
        /// Ergebnis vom Type <see cref="Lanrovel.Model.Device.DriveFaultState" /> je Achse.
        /// </summary>
        public Dictionary<AxisSpecifier, DriveFaultState> Result
        {
            get;
            private set;
        }

        /// <summary>
        /// Boolscher Wert, ob ein Fehler aufgetreten ist
        /// </summary>
        public bool HasError
        {
            get;
            private set;
        }

        /// <summary>
        /// Gibt den aufgetretenen Fehler als Exception-Instanz zurück.
        /// </summary>
        public object ErrorInstance
        {
            get;
            private set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gibt den Status-Wert des Antriebsfehlerstatus des C5xx Controllers zurück
        /// </summary>
        /// <returns>Antriebsfehlerstatus</returns>
        public override string ToString()
        {
            if (this.ErrorInstance == null)
            {
                // Dictionary.ToString gives the type name rather than the per-axis entries, and
                // throws if Result is null.
                return this.Result.ToString();
            }
            // With an error the text becomes "Result (error)"; a null Result is formatted as empty
            // text here.
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1})", this.Result, this.ErrorInstance);
        }

        #endregion
    }
}
